-- Nóminas de pago a proveedores (G_ExportaPago): la nómina y sus líneas, un documento por línea
-- con el banco y la cuenta del proveedor donde se abona.
set search_path = dbo, public;

create table pago (
    cod_pago    numeric(10,0) primary key,
    fecha       timestamp not null default now(),
    observacion varchar(200)
);

create table detalle_pago (
    cod_pago         numeric(10,0) references pago,
    linea            smallint,
    cod_proveedor    numeric(10,0) not null references proveedor,
    tipo_documento   varchar(30) not null,
    numero_documento numeric(10,0) not null,
    monto            numeric(14,0) not null,
    cod_banco        varchar(3) not null,
    cuenta           varchar(30) not null,
    primary key (cod_pago, linea)
);

create or replace view getlistapagosnomina as
select p.cod_pago as "Código Pago", p.fecha as "Fecha", count(*) as "Líneas", sum(d.monto) as "Monto Total",
       p.observacion as "Observación"
from pago p join detalle_pago d on d.cod_pago = p.cod_pago
group by p.cod_pago, p.fecha, p.observacion;

create or replace view getpagosnomina as
select d.cod_pago as "Código Pago", d.linea as "Línea", pr.rut as "Rut", pr.dv as "DV", pr.razon_social as "Razón Social",
       d.tipo_documento as "Tipo Documento", d.numero_documento as "Identificador Documento", d.monto as "Monto a Pago",
       d.cod_banco as "Código Banco", d.cuenta as "Cuenta Abono"
from detalle_pago d join proveedor pr on pr.cod_proveedor = d.cod_proveedor;
